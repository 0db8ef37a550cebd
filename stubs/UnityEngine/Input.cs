// Part of the plain stand-in of the Unity engine API used by the game's scripts: keys, axes and touches the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape, B, E, Q, R
    }

    public enum TouchPhase { Began, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Unknown axis names give 0 here, unlike Unity, which throws ArgumentException for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void BeginTouch(Vector2 position) { touches.Add(new Touch { position = position, phase = TouchPhase.Began }); }
        /// <summary>
        /// Ends every touch at once; Unity tracks each touch by its fingerId.
        /// </summary>
        public static void EndTouch() { SetPhases(TouchPhase.Ended); }

        public static void EndFrame()
        {
            down.Clear();
            up.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            SetPhases(TouchPhase.Stationary);
        }

        public static void Clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            axes.Clear();
            touches.Clear();
        }

        static void SetPhases(TouchPhase phase)
        {
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                t.phase = phase;
                touches[i] = t;
            }
        }
    }
}
