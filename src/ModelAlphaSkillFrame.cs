/*
 * Fades the alpha of chosen skinned meshes under the source unit's root. Execute sorts each
 * renderer into one of three groups: the main model (its object name equals the root name up to
 * "_modelpkg"), weapons (its parent name contains "_wp_"), or others. It keeps the renderers whose
 * group the config enables and moves their materials to the "Unlit/ModelAlpha" shader. With
 * DurTime zero the new alpha is set at once; otherwise the renderers, start alpha and per-second
 * rate go to AniScriptManager.PlayModelAlpha, and this class's own Update does nothing.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using AnimationEditor;
using UnityEngine;
using Random = UnityEngine.Random;

public class ModelAlphaSkillFrame : ModelAnimEffFrame
{
    private ModelAlphaFrameConfig m_Config = null;
    float m_SrcValue = 0;//初始值
    float m_AlphaPerSecond = 0; //每秒改变值
    List<SkinnedMeshRenderer> m_RenderList = new List<SkinnedMeshRenderer>();

    public ModelAlphaSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.ModelAlphaFrame;
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
            return false;

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }

        return false;
    }

    public override void Execute()
    {
        if (m_SrcUnit == null || null == m_SrcUnit.RootTrans || m_ModelAnimEff == null)
            return;

        string unitPrefabName = m_SrcUnit.RootTrans.name;  //模型名字
        // The root name must contain "_modelpkg"; the part before it is the name the main model's
        // renderer must carry, e.g. "hero_modelpkg" gives "hero".
        int index = unitPrefabName.IndexOf("_modelpkg");
        string strModelName = m_SrcUnit.RootTrans.name.Substring(0, index);
        SkinnedMeshRenderer[] skinMeshs = m_SrcUnit.RootTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < skinMeshs.Length; i++)
        {
            if (skinMeshs[i].transform.name == strModelName)
            {
                if (m_Config.ModelAlpha)
                {
                    m_RenderList.Add(skinMeshs[i]);
                    // ReplaceShader works on the entry just added, so the index passed is always
                    // the last one.
                    ReplaceShader(m_RenderList.Count - 1);
                }
            }
            else if (skinMeshs[i].transform.parent.name.Contains("_wp_"))
            {
                if (m_Config.WeaponAlpha)
                {
                    m_RenderList.Add(skinMeshs[i]);
                    ReplaceShader(m_RenderList.Count - 1);
                }
            }
            else
            {
                if (m_Config.OtherAlpha)
                {
                    m_RenderList.Add(skinMeshs[i]);
                    ReplaceShader(m_RenderList.Count - 1);
                }
            }
        }

        if (m_RenderList.Count == 0)
            return;

        // Only the first kept renderer is checked, and its "_Color" alpha becomes the start value
        // for every kept renderer.
        if (!m_RenderList[0].material.HasProperty("_Color"))
            return;

        Color srcColor = m_RenderList[0].material.GetColor("_Color");
        if (m_Config.DurTime == 0)
        {
            for (int i = 0; i < m_RenderList.Count; i++)
            {
                // The instant case writes white with the target alpha, so any colour tint on these
                // materials is replaced.
                m_RenderList[i].material.SetColor("_Color", new Color(1, 1, 1, (float)m_Config.DesValue));
            }
        }
        else
        {
            m_SrcValue = srcColor.a;
            // Alpha change per second; e.g. start 1, DesValue 0.2 and DurTime 2 give -0.4 per
            // second.
            m_AlphaPerSecond = ((float)m_Config.DesValue - m_SrcValue)/(float)m_Config.DurTime;
            ModelAlphaData data = new ModelAlphaData(m_SrcUnit, m_RenderList, (float)m_Config.DurTime, m_SrcValue,m_AlphaPerSecond);
            Singleton<AniScriptManager>.Instance.PlayModelAlpha(data);
        }
    }

    // 替换shader
    void ReplaceShader(int index)
    {
        // Materials already on the alpha shader are left alone; any other gets a new material that
        // carries over only its "_MainTex" texture.
        if (m_RenderList[index].material.shader.name != "Unlit/ModelAlpha")
        {
            Texture tex = m_RenderList[index].material.GetTexture("_MainTex");
            Material mat = new Material(Shader.Find("Unlit/ModelAlpha"));
            mat.SetTexture("_MainTex", tex);
            m_RenderList[index].material = mat;
        }
    }

    public override void Update(float fRealTime)
    {

    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {

    }

    public override void Destory()
    {

    }

    public override void Play()
    {

    }

    public override void Pause(float fTime)
    {

    }
}
