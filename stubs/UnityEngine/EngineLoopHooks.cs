// Stand-in for the Unity player loop's level loading and input steps: finishes a requested level and takes the frame's input at the start of the next frame (plain .NET, no engine).
using System;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        static partial void OnFrameStart()
        {
            Application.FinishPendingLevel();
            Input.NextFrame();
        }

        static partial void OnReset()
        {
            Application.ResetLevels();
            Input.Clear();
        }
    }
}
