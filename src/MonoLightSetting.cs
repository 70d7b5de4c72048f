/*
 * Builds a lightmap array with one entry per texture in `lightFars`, each sharing `lightNear`. It
 * installs the array in `LightmapSettings` along with the light probes in non-directional mode. It
 * then has a `SceneLightMapInfo` on the same object restore each renderer's lightmap slot.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MonoLightSetting : MonoBehaviour
{
	
	public Texture2D lightFar;
	public Texture2D[] lightFars;
	public Texture2D lightNear;
	public LightProbes lightProbes;
	
	void Awake ()
	{
        initLightingMap();
	}


    public void initLightingMap()
    {
        // A null array changes nothing and skips the renderer restore too; an empty array installs
        // zero lightmaps.
        if (lightFars == null)
        {
            return;
        }
        //生成光照数据
        LightmapData[] lightmaps = new LightmapData[lightFars.Length];
        for (int i = 0; i < lightFars.Length; i++)
        {
            LightmapData ld = new LightmapData();
            ld.lightmapFar = lightFars[i];
            ld.lightmapNear = lightNear;
            lightmaps[i] = ld;
        }

        LightmapSettings.lightProbes = lightProbes;
        LightmapSettings.lightmaps = lightmaps;
        LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;

		// Runs after the lightmaps are installed, so a stored index i refers to the entry built
		// from `lightFars[i]`.
		SceneLightMapInfo mLightMapInfo = this.gameObject.GetComponent<SceneLightMapInfo>();
		if(mLightMapInfo != null)
		{
			mLightMapInfo.InitMapRenderUV();
		}
	}
}
