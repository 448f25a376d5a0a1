// Stand-in for the engine (UnityEngine): input as the host gives it (axes, key presses, clicks and taps)
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32,
        A = 97, D = 100, F = 102, G = 103, H = 104, P = 112, R = 114, T = 116, X = 120, Z = 122,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    public enum TouchPhase { Began = 0, Moved = 1, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        // a click: pressed for one frame, released the next; a drag moves the pressed finger and holds it a frame more
        static bool pressed, released, moved;
        static Vector3 pointer;

        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get { return pointer; } }

        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        /// <summary>
        /// Same value as GetAxis: no smoothing here, unlike Unity's keyboard axes.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        /// <summary>
        /// A key counts as held only in the frame it was pressed, so GetKey equals GetKeyDown here,
        /// unlike Unity, where it stays true while held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed && !moved; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && released; }

        public static Touch[] touches
        {
            get
            {
                if (!pressed && !released) return new Touch[0];
                // A mouse click doubles as one touch with finger 0, unlike Unity, where the mouse
                // alone yields no touches.
                return new[] { new Touch { fingerId = 0, phase = !pressed ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Began, position = pointer } };
            }
        }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // the host's hooks
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static void Click(float x, float y) { pointer = new Vector3(x, y, 0f); pressed = true; released = false; }
        public static void Drag(float x, float y) { pointer = new Vector3(x, y, 0f); pressed = moved = true; released = false; }

        public static void EndFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            released = pressed;
            pressed = moved = false;
        }
    }
}
