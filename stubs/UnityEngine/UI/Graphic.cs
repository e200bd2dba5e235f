// Stand-in for UnityEngine.UI: the UI elements; nothing is drawn, properties keep their values.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; }
        public int fontSize { get; set; }
    }

    public class Selectable : UIBehaviour { }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }

    public class ScrollRect : UIBehaviour { }
    public class RectMask2D : UIBehaviour { }
}
