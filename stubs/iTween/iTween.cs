// Stand-in for iTween's MoveTo along a path (plain .NET: a component moving its object on the frame pump).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    private Vector3[] points;
    private float time;
    private float elapsed;
    private string onComplete;
    private GameObject onCompleteTarget;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Dictionary<string, object> keys = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry entry in args)
        {
            keys[entry.Key.ToString()] = entry.Value;
        }
        List<Vector3> path = new List<Vector3>();
        object value;
        if (keys.TryGetValue("path", out value))
        {
            Transform[] transforms = value as Transform[];
            if (transforms != null)
            {
                foreach (Transform t in transforms)
                {
                    path.Add(t.position);
                }
            }
            else if (value is Vector3[])
            {
                path.AddRange((Vector3[])value);
            }
        }
        if (path.Count == 0)
        {
            return;
        }
        bool moveToPath = !keys.TryGetValue("movetopath", out value) || Convert.ToBoolean(value);
        if (moveToPath && target.transform.position != path[0])
        {
            path.Insert(0, target.transform.position);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.points = path.ToArray();
        tween.time = keys.TryGetValue("time", out value) ? Convert.ToSingle(value) : 1f;
        if (keys.TryGetValue("speed", out value))
        {
            float length = 0f;
            for (int i = 1; i < path.Count; i++)
            {
                length += Vector3.Distance(path[i - 1], path[i]);
            }
            tween.time = length / Convert.ToSingle(value);
        }
        tween.onComplete = keys.TryGetValue("oncomplete", out value) ? value as string : null;
        tween.onCompleteTarget = keys.TryGetValue("oncompletetarget", out value) ? value as GameObject : target;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        // Progress is linear in elapsed time and easetype is never read, unlike iTween, which
        // eases the motion and defaults to easeOutExpo.
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        transform.position = PointOnPath(t);
        if (t < 1f)
        {
            return;
        }
        Destroy(this);
        if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
        {
            foreach (MonoBehaviour receiver in onCompleteTarget.GetComponents<MonoBehaviour>())
            {
                EngineLoop.CallMessage(receiver, onComplete);
            }
        }
    }

    private Vector3 PointOnPath(float t)
    {
        int sections = points.Length - 1;
        if (sections <= 0 || t >= 1f)
        {
            return points[points.Length - 1];
        }
        int i = Math.Min((int)(t * sections), sections - 1);
        float u = t * sections - i;
        Vector3 p0 = points[Math.Max(i - 1, 0)];
        Vector3 p1 = points[i];
        Vector3 p2 = points[i + 1];
        Vector3 p3 = points[Math.Min(i + 2, sections)];
        return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
            + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
    }
}
