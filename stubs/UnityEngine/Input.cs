// Stand-in for UnityEngine's Input, Touch, TouchPhase and KeyCode (plain .NET, no input device: it reports
// the frames given with Input.Give, one a frame as the frame pump starts it, as a device would; with none
// given nothing is pressed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public partial struct Touch
    {
        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public static partial class Input
    {
        // What the device reports in one frame: the touches down, the mouse buttons held (0 left,
        // 1 right, 2 middle) and the pointer, the axes ("Mouse X", "Mouse ScrollWheel", ...) and
        // the keys held.
        public sealed class Frame
        {
            public Touch[] touches = new Touch[0];
            public bool[] mouseButtons = new bool[3];
            public Vector3 mousePosition;
            public Dictionary<string, float> axes = new Dictionary<string, float>();
            public KeyCode[] keys = new KeyCode[0];
        }

        private static readonly Frame none = new Frame();
        private static readonly Queue<Frame> coming = new Queue<Frame>();
        private static Frame last = none;
        private static Frame current = none;

        // Queues frames for the coming frames, one each.
        public static void Give(params Frame[] frames)
        {
            foreach (Frame frame in frames)
            {
                coming.Enqueue(frame);
            }
        }

        internal static void NextFrame()
        {
            last = current;
            current = coming.Count > 0 ? coming.Dequeue() : none;
        }

        internal static void Clear()
        {
            coming.Clear();
            last = none;
            current = none;
        }

        public static Vector3 mousePosition
        {
            get { return current.mousePosition; }
        }

        public static int touchCount
        {
            get { return current.touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= current.touches.Length)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return current.touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return current.mouseButtons[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return current.mouseButtons[button] && !last.mouseButtons[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !current.mouseButtons[button] && last.mouseButtons[button];
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return current.axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Array.IndexOf(current.keys, key) < 0 && Array.IndexOf(last.keys, key) >= 0;
        }
    }
}
