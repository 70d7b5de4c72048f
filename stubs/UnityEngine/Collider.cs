// Stand-in for UnityEngine's Collider and BoxCollider (plain .NET, world bounds for Physics.Raycast, no simulation).
using System;

namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;

        internal virtual Bounds WorldBounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        internal static Bounds BoxBounds(Transform transform, Vector3 center, Vector3 size)
        {
            Vector3 half = size * 0.5f;
            Bounds result = new Bounds(transform.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                result.Encapsulate(transform.TransformPoint(center + corner));
            }
            return result;
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;

        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds WorldBounds
        {
            get { return BoxBounds(transform, center, size); }
        }
    }
}
