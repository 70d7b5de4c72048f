// Stand-in for the Unity player loop's level loading step: finishes a requested level at the start of the next frame (plain .NET, no engine).
using System;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        static partial void OnFrameStart()
        {
            Application.FinishPendingLevel();
        }

        static partial void OnReset()
        {
            Application.ResetLevels();
        }
    }
}
