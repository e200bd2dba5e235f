// Stand-in for TextMesh Pro: text elements; nothing is drawn, the text, its colour and size are kept.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        public string text { get; set; }
        public float fontSize { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}

namespace TMPro
{
    /// <summary>A text field the user types into; a new text is reported to onValueChanged, as typing does.</summary>
    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        string current = "";

        public class OnChangeEvent : UnityEngine.Events.UnityEvent<string> { }

        public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();

        public string text
        {
            get => current;
            set
            {
                if (value == current) return;
                current = value ?? "";
                onValueChanged.Invoke(current);
            }
        }
    }
}
