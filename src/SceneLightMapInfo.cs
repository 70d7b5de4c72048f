/*
 * Keeps a serialized list pairing renderers with a lightmap index and a scale/offset.
 * `InitMapRenderUV` writes those values back onto the renderers once the lightmaps have been
 * installed, as `MonoLightSetting` does.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SceneLightMapInfo : MonoBehaviour
{
    [System.Serializable]
    private class SaveLightMapInfo  
    {
        public Renderer TheRenderer;
        public int lightMapIndex;
        public Vector4 LightMapScaleOffset;
    }

    private bool isBuildLightMap;
    [SerializeField]
    private List<SaveLightMapInfo> m_LightMapInfo = new List<SaveLightMapInfo>();
	// Use this for initialization
	void Start () 
    {
		
	}

    public void InitMapRenderUV()
    {
        // The count is read once, so the list should not change while it is being applied.
        int Count = m_LightMapInfo.Count;
        for (int i = 0; i < Count; i++)
        {
            SaveLightMapInfo Theinfo = m_LightMapInfo[i];
            // Entries whose renderer reference is null are skipped instead of throwing.
            if (null != Theinfo.TheRenderer)
            {
                Theinfo.TheRenderer.lightmapIndex = Theinfo.lightMapIndex;
                Theinfo.TheRenderer.lightmapScaleOffset = Theinfo.LightMapScaleOffset;
            }
        }
    }
}
