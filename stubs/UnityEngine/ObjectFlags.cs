// Stand-in for UnityEngine's HideFlags and Object.hideFlags (plain .NET, kept as state).
using System;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        DontSave = 52
    }

    public partial class Object
    {
        public HideFlags hideFlags { get; set; }
    }
}
