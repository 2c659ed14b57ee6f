// A plain stand-in for the Unity engine and its standard assets' input, not the engine: the keys
// and mouse that the game's scripts read, set by the host between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        B,
        D,
        F,
        N,
        R,
        Space,
        Escape,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), goingDown = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool clicking, clicked;

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;

        public static void ResetInputAxes()
        {
            held.Clear();
            goingDown.Clear();
            pressed.Clear();
            down.Clear();
            clicking = clicked = false;
        }

        public static void Hold(KeyCode key)
        {
            if (held.Add(key))
            {
                goingDown.Add(key);
            }
        }

        public static void Release(KeyCode key) => held.Remove(key);

        /// <summary>
        /// Down for the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            Hold(key);
            pressed.Add(key);
        }

        public static void Click() => clicking = true;

        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(goingDown);
            goingDown.Clear();
            clicked = clicking;
            clicking = false;
        }

        internal static void EndFrame()
        {
            held.ExceptWith(pressed);
            pressed.Clear();
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    using UnityEngine;

    public static class CrossPlatformInputManager
    {
        /// <summary>
        /// The default input settings' buttons: Jump is Space.
        /// </summary>
        public static bool GetButtonDown(string name) => name == "Jump" && Input.GetKeyDown(KeyCode.Space);
    }
}
