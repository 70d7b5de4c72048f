// Stand-in for UnityEngine's GUILayout and GUILayoutOption (plain .NET, immediate-mode GUI that draws nothing; buttons are never pressed).
using System;

namespace UnityEngine
{
    public sealed partial class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }

    public static partial class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginVertical(string style, params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        /// <summary>
        /// Never reports a click in this stub, unlike Unity, which returns true on the frame the
        /// button is clicked.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return false;
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption MinHeight(float minHeight)
        {
            return new GUILayoutOption();
        }
    }
}
