// Stand-in for the Unity engine: Input, Touch, KeyCode and Time. Input reads what the host set for
// this frame (Engine.Touch, Drag, Release, Key); as on a phone, the first finger drives mouse button 0
// and mousePosition.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Touch also carries phase, deltaPosition and more; this one has only position and
    /// fingerId.
    /// </summary>
    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public int fingerId { get; internal set; }
    }

    /// <summary>
    /// Unity's KeyCode has many more members. Only these three parse here, so any other key name
    /// typed to the host prints "no key".
    /// </summary>
    public enum KeyCode
    {
        Escape,
        Home,
        Menu,
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        internal static HashSet<int> overUI = new HashSet<int>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static KeyCode? key;
        static bool held, down, up;

        public static Touch[] touches
        {
            get { return (Touch[])current.Clone(); }
        }

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetKey(KeyCode key)
        {
            return Input.key == key;
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>
        /// Takes the host's fingers, axes and key for the frame that begins.
        /// </summary>
        internal static void Begin(List<(Vector2 point, bool overUI, int id)> fingers, Dictionary<string, float> nextAxes, KeyCode? nextKey)
        {
            current = new Touch[fingers.Count];
            overUI = new HashSet<int>();
            for (int i = 0; i < fingers.Count; i++)
            {
                current[i] = new Touch { position = fingers[i].point, fingerId = fingers[i].id };
                if (fingers[i].overUI)
                {
                    overUI.Add(fingers[i].id);
                }
            }
            down = fingers.Count > 0 && !held;
            up = fingers.Count == 0 && held;
            held = fingers.Count > 0;
            if (held)
            {
                mousePosition = fingers[0].point;
            }
            axes = nextAxes;
            key = nextKey;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
