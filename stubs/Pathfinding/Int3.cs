// Stand-in for the A* Pathfinding Project's Int3 (millimetre integer coordinates).
using System;
using UnityEngine;

namespace Pathfinding
{
    public struct Int3
    {
        public int x;
        public int y;
        public int z;

        public Int3(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static explicit operator Vector3(Int3 v)
        {
            return new Vector3(v.x * 0.001f, v.y * 0.001f, v.z * 0.001f);
        }

        public static explicit operator Int3(Vector3 v)
        {
            return new Int3((int)Math.Round(v.x * 1000f), (int)Math.Round(v.y * 1000f), (int)Math.Round(v.z * 1000f));
        }
    }
}
