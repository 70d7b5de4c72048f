// Stand-in for UnityEngine's RenderSettings, FogMode, LightmapSettings, LightmapData, LightmapsMode and LightProbes (plain .NET, state only).
using System;

namespace UnityEngine
{
    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }

    /// <summary>
    /// Only NonDirectional exists here. Unity also defines CombinedDirectional.
    /// </summary>
    public enum LightmapsMode
    {
        NonDirectional = 0
    }

    public sealed partial class LightProbes : Object
    {
    }

    public sealed partial class LightmapData
    {
        public Texture2D lightmapFar { get; set; }

        public Texture2D lightmapNear { get; set; }
    }

    public static partial class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];

        public static LightmapsMode lightmapsMode { get; set; }

        public static LightProbes lightProbes { get; set; }
    }

    public static partial class RenderSettings
    {
        public static bool fog { get; set; }

        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;

        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);

        public static float fogDensity { get; set; } = 0.01f;

        public static float fogStartDistance { get; set; }

        public static float fogEndDistance { get; set; } = 300f;

        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

        public static Material skybox { get; set; }

        public static float haloStrength { get; set; } = 0.5f;

        public static float flareStrength { get; set; } = 1f;

        public static float flareFadeSpeed { get; set; } = 3f;
    }
}
