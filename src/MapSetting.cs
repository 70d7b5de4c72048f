/*
 * Copies the inspector's fog, ambient, skybox, halo and flare values into Unity's global
 * `RenderSettings`. `ExecuteInEditMode` lets it run in the editor too. `Start` applies the values
 * once, and `Update` reapplies them every frame only while `IsEditor` is true, so later inspector
 * edits take effect live only then.
 */
using UnityEngine;
[ExecuteInEditMode]
public class MapSetting : MonoBehaviour
{

    public bool Fog;
    public Color FogColor;
    public FogMode Fogmode;
    public float FogDensity;
    public float LinearFogStart;
    public float LinearFogEnd;
    public Color AmbientLight;
    public Material SkyboxMaterial;
    public float HaloStrength;
    public float FlareStrength;
    public float FlareFadeSpeed;
    public bool IsEditor;
    // Use this for initialization
    void Start()
    {
        ChangeValue();
    }

    // Update is called once per frame
    void Update()
    {
        if (IsEditor)
        {
            ChangeValue();
        }
    }

    /// <summary>
    /// Every value is written each time, including fog settings while `Fog` is false. The start and
    /// end distances affect only linear fog, and the density affects only the exponential modes.
    /// </summary>
    private void ChangeValue()
    {
        RenderSettings.fog = Fog;
        RenderSettings.fogColor = FogColor;
        RenderSettings.fogMode = Fogmode;
        RenderSettings.fogDensity = FogDensity;
        RenderSettings.fogStartDistance = LinearFogStart;
        RenderSettings.fogEndDistance = LinearFogEnd;
        RenderSettings.ambientLight = AmbientLight;
        RenderSettings.skybox = SkyboxMaterial;
        RenderSettings.haloStrength = HaloStrength;
        RenderSettings.flareStrength = FlareStrength;
        RenderSettings.flareFadeSpeed = FlareFadeSpeed;
    }
}
