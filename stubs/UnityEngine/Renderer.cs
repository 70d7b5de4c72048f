// Stand-in for UnityEngine's Renderer family and ShadowCastingMode (plain .NET, keeps materials and settings, draws nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Only Off and On exist here. Unity also has TwoSided and ShadowsOnly.
    /// </summary>
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1
    }
}

namespace UnityEngine
{
    public partial class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private bool instanced;

        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;

        public bool receiveShadows { get; set; } = true;

        public int lightmapIndex { get; set; } = -1;

        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);

        /// <summary>
        /// This is read-only here, unlike Unity, where sharedMaterials can also be assigned.
        /// </summary>
        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
        }

        public Material material
        {
            get
            {
                Material[] all = materials;
                return all.Length > 0 ? all[0] : null;
            }
            set
            {
                shared = new Material[] { value };
                instanced = true;
            }
        }

        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    for (int i = 0; i < shared.Length; i++)
                    {
                        if (shared[i] != null)
                        {
                            shared[i] = shared[i].Copy(shared[i].name + " (Instance)");
                        }
                    }
                    instanced = true;
                }
                return (Material[])shared.Clone();
            }
        }

        internal override void ResetForClone(GameObject owner)
        {
            base.ResetForClone(owner);
            shared = (Material[])shared.Clone();
            instanced = false;
        }
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public partial class SkinnedMeshRenderer : Renderer
    {
    }

    public partial class TrailRenderer : Renderer
    {
    }

    public partial class LineRenderer : Renderer
    {
        private List<Vector3> points = new List<Vector3>();
        private Color startColor = Color.white;
        private Color endColor = Color.white;
        private float startWidth = 1f;
        private float endWidth = 1f;

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetVertexCount(int count)
        {
            while (points.Count < count)
            {
                points.Add(Vector3.zero);
            }
            points.RemoveRange(count, points.Count - count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            points[index] = position;
        }

        internal override void ResetForClone(GameObject owner)
        {
            base.ResetForClone(owner);
            points = new List<Vector3>(points);
        }
    }
}
