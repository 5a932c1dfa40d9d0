// Stand-in for Unity's UnityEngine.Input: keys and tilt as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        LeftShift = 304, LeftControl = 306, Mouse0 = 323
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        internal static Vector3 s_Acceleration = new Vector3(0f, 0f, -1f);

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static Vector3 acceleration { get { return s_Acceleration; } }

        internal static void EndFrame() { s_Down.Clear(); s_Held.Clear(); }
        internal static void Reset() { EndFrame(); s_Acceleration = new Vector3(0f, 0f, -1f); }
    }
}
