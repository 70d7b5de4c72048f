/*
 * A component whose level-loaded callback does nothing.
 */
using UnityEngine;

public class SceneLoadTool : MonoBehaviour {

    void OnLevelWasLoaded(int level)
    {
    }
}
