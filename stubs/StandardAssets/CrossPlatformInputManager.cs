// Stand-in for Unity Standard Assets' UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager:
// virtual axes kept by name (the on-screen controls and the host's axis command set them).
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        /// <summary>The axis value; 0 for an axis never set.</summary>
        public static float GetAxis(string name) { return s_Axes.TryGetValue(name, out float v) ? v : 0f; }
        public static void SetAxis(string name, float value) { s_Axes[name] = value; }

        /// <summary>Forgets every axis (for Engine.Reset).</summary>
        internal static void Reset() { s_Axes.Clear(); }
    }
}
