// Stand-in for UnityEngine.Events' UnityAction delegate (plain .NET).
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
