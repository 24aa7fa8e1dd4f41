// Stand-in for UnityEngine.Input (Unity 4 API): the host sets what is held; "down"/"up" compare with the previous frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> previousKeys = new HashSet<KeyCode>();
        private static readonly HashSet<string> buttons = new HashSet<string>();
        private static readonly HashSet<string> previousButtons = new HashSet<string>();
        private static Touch[] currentTouches = new Touch[0];

        // Settable by the host.
        public static Vector3 mousePosition { get; set; }

        // Stand-in host API. "Fire1" is mouse button 0 (KeyCode.Mouse0).
        public static void SetButton(string buttonName, bool held)
        {
            if (buttonName == "Fire1")
            {
                SetKey(KeyCode.Mouse0, held);
            }
            else if (held)
            {
                buttons.Add(buttonName);
            }
            else
            {
                buttons.Remove(buttonName);
            }
        }

        // Stand-in host API.
        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        // Stand-in host API: the touches of the coming frame, with the phases the host gives;
        // they last one frame (the host sets them again for the next one).
        public static void SetTouches(params Touch[] touches)
        {
            currentTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
        }

        public static bool GetButton(string buttonName)
        {
            return buttonName == "Fire1" ? GetKey(KeyCode.Mouse0) : buttons.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" ? GetKeyDown(KeyCode.Mouse0) : buttons.Contains(buttonName) && !previousButtons.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return buttonName == "Fire1" ? GetKeyUp(KeyCode.Mouse0) : !buttons.Contains(buttonName) && previousButtons.Contains(buttonName);
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key) && !previousKeys.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !keys.Contains(key) && previousKeys.Contains(key);
        }

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return currentTouches[index];
        }

        // Called last in Engine.Frame: this frame's state becomes the previous one; touches are used up.
        internal static void EndFrame()
        {
            previousKeys.Clear();
            previousKeys.UnionWith(keys);
            previousButtons.Clear();
            previousButtons.UnionWith(buttons);
            currentTouches = new Touch[0];
        }

        // Called by Engine.Reset: nothing held, no touches, mouse at the origin.
        internal static void Reset()
        {
            keys.Clear();
            previousKeys.Clear();
            buttons.Clear();
            previousButtons.Clear();
            currentTouches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }
}
