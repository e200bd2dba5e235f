// Stand-in for UnityEngine.Input: touches, mouse and keys, set by the start and the tests (SetFinger, LiftFinger,
// SetMousePosition, SetMouseButton, SetKey) and turned into Unity's per-frame view by Engine.Step. As on a phone, the
// mouse position follows the first touch (Unity's simulateMouseWithTouches, on by default).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly SortedDictionary<int, Vector2> fingers = new SortedDictionary<int, Vector2>();
        static Touch[] frameTouches = new Touch[0];
        static readonly HashSet<int> buttonsHeld = new HashSet<int>(), buttonsBefore = new HashSet<int>(), buttonsNow = new HashSet<int>();
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();

        static Input() => Engine.Resetting += () =>
        {
            fingers.Clear(); frameTouches = new Touch[0];
            buttonsHeld.Clear(); buttonsBefore.Clear(); buttonsNow.Clear();
            keysHeld.Clear(); keysBefore.Clear(); keysNow.Clear();
        };

        /// <summary>
        /// This stub always gives true, where Unity reports whether the device actually supports
        /// touch.
        /// </summary>
        public static bool touchSupported => true;
        /// <summary>
        /// This stub only stores the value and never reads it, so several fingers still give
        /// several touches when it is false, where Unity then reports a single touch.
        /// </summary>
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches => (Touch[])frameTouches.Clone();
        public static int touchCount => frameTouches.Length;

        public static bool GetMouseButtonDown(int button) => buttonsNow.Contains(button) && !buttonsBefore.Contains(button);
        public static bool GetMouseButtonUp(int button) => !buttonsNow.Contains(button) && buttonsBefore.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keysNow.Contains(key) && !keysBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !keysNow.Contains(key) && keysBefore.Contains(key);
        public static bool GetKey(KeyCode key) => keysNow.Contains(key);

        /// <summary>Puts a finger on the screen, or moves it there; from the next frame it is a touch.</summary>
        public static void SetFinger(int fingerId, Vector2 position) => fingers[fingerId] = position;

        /// <summary>Lifts a finger; the next frame shows its touch as ended.</summary>
        public static void LiftFinger(int fingerId) => fingers.Remove(fingerId);

        public static void SetMousePosition(Vector2 position) => mousePosition = position;

        public static void SetMouseButton(int button, bool held)
        {
            if (held) buttonsHeld.Add(button); else buttonsHeld.Remove(button);
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keysHeld.Add(key); else keysHeld.Remove(key);
        }

        internal static void NextFrame()
        {
            buttonsBefore.Clear(); buttonsBefore.UnionWith(buttonsNow);
            buttonsNow.Clear(); buttonsNow.UnionWith(buttonsHeld);
            keysBefore.Clear(); keysBefore.UnionWith(keysNow);
            keysNow.Clear(); keysNow.UnionWith(keysHeld);
            var touches = new List<Touch>();
            foreach (Touch last in frameTouches.Where(t => t.phase != TouchPhase.Ended && !fingers.ContainsKey(t.fingerId)))
                touches.Add(new Touch { fingerId = last.fingerId, position = last.position, phase = TouchPhase.Ended, deltaTime = Time.unscaledDeltaTime, tapCount = 1 });
            foreach (KeyValuePair<int, Vector2> finger in fingers)
            {
                Touch? before = frameTouches.Where(t => t.fingerId == finger.Key && t.phase != TouchPhase.Ended).Select(t => (Touch?)t).FirstOrDefault();
                Vector2 delta = before.HasValue ? finger.Value - before.Value.position : Vector2.zero;
                TouchPhase phase = !before.HasValue ? TouchPhase.Began : delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
                // The tap count is always 1 in this stub, where Unity counts quick repeated taps
                // of the same finger.
                touches.Add(new Touch { fingerId = finger.Key, position = finger.Value, deltaPosition = delta, phase = phase, deltaTime = Time.unscaledDeltaTime, tapCount = 1 });
            }
            frameTouches = touches.OrderBy(t => t.fingerId).ToArray();
            if (frameTouches.Length > 0) mousePosition = frameTouches[0].position;
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
}
