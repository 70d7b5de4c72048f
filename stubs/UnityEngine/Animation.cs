// Stand-in for UnityEngine's Animation, AnimationClip and Animator (plain .NET, no clips are ever loaded, animates nothing).
using System;

namespace UnityEngine
{
    public partial class AnimationClip : Object
    {
    }

    public partial class Animation : Behaviour
    {
        public AnimationClip GetClip(string name)
        {
            return null;
        }

        public bool Play(string animation)
        {
            Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
            return false;
        }
    }

    public partial class Animator : Behaviour
    {
    }
}
