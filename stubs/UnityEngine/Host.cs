// Stands in for the engine (UnityEngine): the frame's time, input, data path and clipboard, which
// the host (the example, the tests) sets before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Escape, Return, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftShift, Mouse0, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
    }

    public static class Time
    {
        public static float timeSinceLevelLoad;
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>Keys held this frame, and those first pressed this frame.</summary>
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static float GetAxisRaw(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
    }

    public static class Application
    {
        public static string dataPath = ".";
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer = string.Empty;
    }
}
