// Stand-in for UnityEngine.UI's Text (plain .NET, holds its string; draws nothing). The game only imports the namespace.
using System;

namespace UnityEngine.UI
{
    public partial class Text : MonoBehaviour
    {
        public string text { get; set; }
    }
}
