// Stand-in for UnityEngine's Ray, RaycastHit, LayerMask and Physics.Raycast (plain .NET, rays tested against collider world bounds).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial struct Ray
    {
        private Vector3 rayOrigin;
        private Vector3 rayDirection;

        public Ray(Vector3 origin, Vector3 direction)
        {
            rayOrigin = origin;
            rayDirection = direction.normalized;
        }

        public Vector3 origin
        {
            get { return rayOrigin; }
        }

        public Vector3 direction
        {
            get { return rayDirection; }
        }

        public override string ToString()
        {
            return "Origin: " + rayOrigin + ", Dir: " + rayDirection;
        }
    }

    public partial struct RaycastHit
    {
        public Vector3 point { get; internal set; }

        public float distance { get; internal set; }

        public Collider collider { get; internal set; }

        public Transform transform
        {
            // This stub always returns the collider's own Transform. Unity returns the Transform
            // of the attached Rigidbody when there is one, and the collider's otherwise.
            get { return collider != null ? collider.transform : null; }
        }
    }

    public partial struct LayerMask
    {
        private static readonly string[] names = BuildNames();

        private int mask;

        public int value
        {
            get { return mask; }
            set { mask = value; }
        }

        public static implicit operator int(LayerMask layerMask)
        {
            return layerMask.mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask result = new LayerMask();
            result.mask = intVal;
            return result;
        }

        public static int GetMask(params string[] layerNames)
        {
            int result = 0;
            foreach (string layerName in layerNames)
            {
                int layer = NameToLayer(layerName);
                if (layer >= 0)
                {
                    result |= 1 << layer;
                }
            }
            return result;
        }

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Length && names[layer] != null ? names[layer] : string.Empty;
        }

        private static string[] BuildNames()
        {
            // In this stub, layer names come from this fixed table. Unity reads them from the
            // project's layer settings.
            string[] result = new string[32];
            result[0] = "Default";
            result[1] = "TransparentFX";
            result[2] = "Ignore Raycast";
            result[4] = "Water";
            result[5] = "UI";
            result[8] = "Terrain";
            result[9] = "Life";
            result[10] = "Player";
            result[11] = "SpecialEffect";
            result[12] = "Barrier";
            result[13] = "Trigger";
            return result;
        }
    }

    public static partial class Physics
    {
        internal const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero)
            {
                return false;
            }
            bool found = false;
            foreach (Collider collider in ActiveColliders())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }
                // Each collider is tested as its axis-aligned world bounding box, so a ray can hit
                // the empty corners around a sphere or a rotated box. Unity tests the collider's
                // actual shape.
                float distance = EnterDistance(collider.WorldBounds, origin, dir);
                if (distance >= 0f && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    found = true;
                    hitInfo.distance = distance;
                    hitInfo.point = origin + dir * distance;
                    hitInfo.collider = collider;
                }
            }
            return found;
        }

        private static List<Collider> ActiveColliders()
        {
            List<Collider> result = new List<Collider>();
            foreach (GameObject root in GameObject.rootObjects.ToArray())
            {
                foreach (Collider collider in root.GetComponentsInChildren<Collider>())
                {
                    if (collider.enabled)
                    {
                        result.Add(collider);
                    }
                }
            }
            return result;
        }

        private static float EnterDistance(Bounds bounds, Vector3 origin, Vector3 dir)
        {
            Vector3 min = bounds.min;
            Vector3 max = bounds.max;
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis];
                float d = dir[axis];
                if (Math.Abs(d) < 1e-8f)
                {
                    if (o < min[axis] || o > max[axis])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (min[axis] - o) / d;
                float t2 = (max[axis] - o) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
                if (enter > exit)
                {
                    return -1f;
                }
            }
            return enter >= 0f ? enter : -1f;
        }
    }
}
