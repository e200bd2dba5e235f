// Stand-in for UnityEngine.UI: the UI elements; nothing is drawn, properties keep their values.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }

    /// <summary>The vertices a graphic draws; nothing is drawn here.</summary>
    public class VertexHelper { }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float pixelsPerUnitMultiplier { get; set; } = 1;
        public float fillAmount { get; set; } = 1;
    }

    public class Outline : UIBehaviour
    {
        public Color effectColor { get; set; } = Color.black;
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
        float current;

        public class SliderEvent : Events.UnityEvent<float> { }

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;

        /// <summary>Setting a new value, within the slider's range, reports it to onValueChanged, as dragging the handle does.</summary>
        public float value
        {
            get => current;
            set
            {
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(current);
            }
        }
    }

    public class ScrollRect : UIBehaviour { }
    public class RectMask2D : UIBehaviour { }
}
