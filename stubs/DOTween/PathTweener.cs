// Stand-in for DOTween's path tween, PathType and PathMode (plain .NET: Catmull-Rom through the waypoints).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This stub defines only CatmullRom; DOTween's PathType also has Linear.
    /// </summary>
    public enum PathType
    {
        CatmullRom
    }

    /// <summary>
    /// DOTween's PathMode also offers TopDown2D and Sidescroller2D, which this stub lacks.
    /// </summary>
    public enum PathMode
    {
        Ignore,
        Full3D
    }

    internal sealed class PathTweener : Tweener
    {
        private readonly Transform target;
        private readonly Vector3[] waypoints;
        internal PathMode pathMode;
        internal bool hasLookAt;
        internal Vector3 lookAt;
        private List<Vector3> points;
        private float[] lengths;
        private float total;

        internal PathTweener(Transform target, Vector3[] waypoints, float duration, PathMode pathMode)
        {
            this.target = target;
            this.waypoints = waypoints;
            this.duration = duration;
            this.pathMode = pathMode;
        }

        internal override bool TargetAlive
        {
            get { return target != null; }
        }

        internal override void Begin()
        {
            points = new List<Vector3> { target.position };
            points.AddRange(waypoints);
            lengths = new float[points.Count - 1];
            total = 0f;
            for (int i = 0; i < lengths.Length; i++)
            {
                lengths[i] = Vector3.Distance(points[i], points[i + 1]);
                total += lengths[i];
            }
        }

        internal override void Apply(float t)
        {
            target.position = Evaluate(t);
            if (hasLookAt && target.position != lookAt)
            {
                target.LookAt(lookAt);
            }
        }

        private Vector3 Evaluate(float t)
        {
            int last = points.Count - 1;
            if (total <= 0f || t >= 1f)
            {
                return points[last];
            }
            float distance = Mathf.Max(0f, t) * total;
            int i = 0;
            while (i < lengths.Length - 1 && (lengths[i] <= 0f || distance > lengths[i]))
            {
                distance -= lengths[i];
                i++;
            }
            float u = lengths[i] > 0f ? Mathf.Clamp01(distance / lengths[i]) : 1f;
            Vector3 p0 = points[Math.Max(i - 1, 0)];
            Vector3 p1 = points[i];
            Vector3 p2 = points[i + 1];
            Vector3 p3 = points[Math.Min(i + 2, last)];
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
                + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
        }
    }
}
