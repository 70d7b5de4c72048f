// Stand-in for iTween's iTweenPath (plain .NET: named node lists looked up by GetPath).
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    private static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path;
        if (requestedName != null && paths.TryGetValue(requestedName, out path) && path != null)
        {
            return path.nodes.ToArray();
        }
        // Here an unknown or null name returns null silently; iTween logs a message first, and
        // throws on null.
        return null;
    }

    private void OnEnable()
    {
        paths[pathName] = this;
    }

    private void OnDisable()
    {
        iTweenPath current;
        if (paths.TryGetValue(pathName, out current) && current == this)
        {
            paths.Remove(pathName);
        }
    }
}
