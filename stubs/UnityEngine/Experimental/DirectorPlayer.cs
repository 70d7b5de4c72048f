// Stand-in for UnityEngine.Experimental.Director.DirectorPlayer (plain .NET; plays nothing).
namespace UnityEngine.Experimental.Director
{
    public class DirectorPlayer : Behaviour
    {
    }
}
