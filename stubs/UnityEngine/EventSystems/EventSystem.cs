// Stand-in for UnityEngine.EventSystems: the UI's pointer events and the interfaces that receive them. The event
// system hands each finger (or the mouse) to the pointer handler whose rectangle holds it when it goes down, then its
// drag and its release to the same handler.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current => FindObjectOfType<EventSystem>();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        readonly Dictionary<int, (MonoBehaviour target, PointerEventData data)> pressed = new Dictionary<int, (MonoBehaviour, PointerEventData)>();
        bool mouseHeld;

        void Update()
        {
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                    Pointer(touch.fingerId, touch.position, touch.phase == TouchPhase.Began, touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled);
            }
            else if (Input.GetMouseButtonDown(0) || mouseHeld)
            {
                mouseHeld = !Input.GetMouseButtonUp(0);
                Pointer(-1, Input.mousePosition, Input.GetMouseButtonDown(0), !mouseHeld);
            }
        }

        void Pointer(int id, Vector2 position, bool down, bool up)
        {
            if (down)
            {
                var data = new PointerEventData { pointerId = id, position = position, pressPosition = position };
                // Unlike Unity, which raycasts through the canvas raycasters and passes a press up
                // to a parent handler, this picks the last enabled IPointerDownHandler whose own
                // rectangle holds the point, so drag and release reach only that script.
                MonoBehaviour target = FindObjectsOfType<MonoBehaviour>().LastOrDefault(b => b is IPointerDownHandler && b.enabled && b.transform is RectTransform rect && Holds(rect, position));
                if (target == null) return;
                pressed[id] = (target, data);
                ((IPointerDownHandler)target).OnPointerDown(data);
            }
            if (!pressed.TryGetValue(id, out var press)) return;
            // Any movement starts a drag here; Unity waits until the pointer passes
            // EventSystem.pixelDragThreshold.
            if (position != press.data.position)
            {
                press.data.delta = position - press.data.position;
                press.data.position = position;
                if (!press.data.dragging && press.target is IBeginDragHandler begin) begin.OnBeginDrag(press.data);
                press.data.dragging = true;
                if (press.target is IDragHandler drag) drag.OnDrag(press.data);
            }
            if (!up) return;
            pressed.Remove(id);
            if (press.target is IPointerUpHandler release) release.OnPointerUp(press.data);
            if (press.data.dragging && press.target is IEndDragHandler end) end.OnEndDrag(press.data);
        }

        static bool Holds(RectTransform rect, Vector2 point)
        {
            var corners = new Vector3[4];
            rect.GetWorldCorners(corners);
            return point.x >= corners[0].x && point.x <= corners[2].x && point.y >= corners[0].y && point.y <= corners[2].y;
        }
    }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData() { }
        public PointerEventData(EventSystem eventSystem) { }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public bool dragging { get; set; }
    }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
