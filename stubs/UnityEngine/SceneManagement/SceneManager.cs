// Stand-in for UnityEngine.SceneManagement's SceneManager (plain .NET, delegates to Application's level loading). The game only imports the namespace.
using System;

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.RequestLevel(sceneName);
        }
    }
}
