// Stand-in for UnityEngine.Input: one touch and key presses that the host sets for one frame
// (Input.SetTouch, Input.SetKeyDown); they are cleared when the frame ends. A touch also moves the
// mouse and, as Unity does on a touch screen, presses (Began) or releases (Ended) mouse button 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
        private static bool _hasTouch;
        private static Touch _touch;

        static Input()
        {
            EngineHost.FrameEnded += Clear;
        }

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount => _hasTouch ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            if (!_hasTouch || index != 0)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return _touch;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _hasTouch && _touch.phase == TouchPhase.Began;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && _hasTouch && (_touch.phase == TouchPhase.Ended || _touch.phase == TouchPhase.Canceled);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }

        // Host: one finger in the given phase at a screen point (pixels, y up) for the next frame.
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            _hasTouch = true;
            _touch = new Touch { phase = phase, position = position };
            mousePosition = position;
        }

        // Host: the key is pressed for the next frame.
        public static void SetKeyDown(KeyCode key)
        {
            _keysDown.Add(key);
        }

        internal static void Clear()
        {
            _hasTouch = false;
            _keysDown.Clear();
        }
    }
}
