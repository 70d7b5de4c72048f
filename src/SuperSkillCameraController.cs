using UnityEngine;

/// <summary>
/// Holds two field-of-view values, but no method shown uses them.
/// </summary>
public class SuperSkillCameraController : MonoBehaviour
{
    private float viewNew = 60f;
    private float viewOld = 30f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
    }
}
