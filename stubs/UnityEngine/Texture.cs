// Stand-in for UnityEngine's Texture, Texture2D and RenderTexture (plain .NET, no pixels: size and name only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Texture : Object
    {
        internal int width;
        internal int height;

        internal Texture()
        {
        }
    }

    public partial class Texture2D : Texture
    {
        internal Texture2D(string name)
        {
            this.name = name;
            width = 2;
            height = 2;
        }
    }

    public partial class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> pool = new List<RenderTexture>();

        private int depth;

        internal RenderTexture()
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            foreach (RenderTexture candidate in pool)
            {
                if (candidate.width == width && candidate.height == height && candidate.depth == depthBuffer)
                {
                    pool.Remove(candidate);
                    return candidate;
                }
            }
            RenderTexture created = new RenderTexture();
            created.name = string.Empty;
            created.width = width;
            created.height = height;
            created.depth = depthBuffer;
            return created;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null && !pool.Contains(temp))
            {
                pool.Add(temp);
            }
        }
    }
}
