/*
 * Tints the _Color of selected materials over time. The constructor collects instance materials
 * whose name matches the config, taking them from the source unit or from the effect's targets.
 * Execute starts the clock from the first material's current color, and each Update advances one
 * phase at a time: fade in to the configured color, hold, then fade back to the original color.
 * Stop and Destory call Clear, which restores the original color and drops the material list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using AnimationEditor;

/// <summary>
/// 替换材质帧
/// </summary>
public class ChangeMatSkillFrame : ModelAnimEffFrame
{
    /// <summary>
    /// The shader color property read and written on each collected material.
    /// </summary>
    public static string MAT_COLOR_NAME = "_Color";

    public enum EChangeMatType
    {
        Self,
        Target,
    }
    private ChangeMatFrameConfig m_Config;           //当前帧数据
    private Color m_Color;                          //替换颜色
    private bool m_bFadeIn;
    private bool m_bFadeOut;
    private float m_fStartTime = -1f;
    private Color m_LerpStartColor = Color.white;   //起始颜色
    private Color m_oldColor = Color.white;                 //原来颜色
    private List<Material> m_NeedChangeMatList = new List<Material>();

    public ChangeMatSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        if (null != m_FrameData)
        {
            m_Config = m_FrameData.ChangeMatFrame;
            // The tint color comes from the config's color string.
            GlobalFunction.TryParse(m_Config.Color, out m_Color);

            SkinnedMeshRenderer[] skinMeshList = null;
            // Self scans the source unit's skinned meshes; Target scans those of every target of
            // the effect; any other ChangeType value collects nothing.
            switch ((EChangeMatType)m_Config.ChangeType)
            {
                case EChangeMatType.Self:
                    {
                        if (null != m_SrcUnit && null != m_SrcUnit.RootTrans)
                        {
                            skinMeshList = m_SrcUnit.RootTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
                            if (null != skinMeshList)
                            {
                                foreach (SkinnedMeshRenderer skinMesh in skinMeshList)
                                {
                                    // Renderer.materials gives per-renderer instances whose names
                                    // carry the " (Instance)" suffix; stripping it lets them match
                                    // the config name.
                                    foreach (Material mat in skinMesh.materials)
                                    {
                                        if (mat.name.Replace(" (Instance)", string.Empty) == m_Config.MatName)
                                        {
                                            m_NeedChangeMatList.Add(mat);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                case EChangeMatType.Target:
                    {
                        if (null != m_ModelAnimEff)
                        {
                            List<Unit> targetLst = m_ModelAnimEff.GetTarget();
                            if (null != targetLst)
                            {
                                foreach (Unit target in targetLst)
                                {
                                    if (null == target || null == target.RootTrans)
                                        continue;

                                    skinMeshList = target.RootTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
                                    if (null != skinMeshList)
                                    {
                                        foreach (SkinnedMeshRenderer skinMesh in skinMeshList)
                                        {
                                            foreach (Material mat in skinMesh.materials)
                                            {
                                                if (mat.name.Replace(" (Instance)", string.Empty) == m_Config.MatName)
                                                {
                                                    m_NeedChangeMatList.Add(mat);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
            }

            // The original color comes from the first matching material alone, before any tint,
            // and Clear later writes it to all collected materials.
            if (m_NeedChangeMatList.Count >= 1 && null != m_NeedChangeMatList[0])
            {
                m_oldColor = m_NeedChangeMatList[0].GetColor(MAT_COLOR_NAME);
            }
        }
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    public override void Execute()
    {
        // With no material collected the start time is not set, so Update stays idle.
        if (m_NeedChangeMatList.Count < 1 || null == m_NeedChangeMatList[0])
            return;

        //替换材质
        m_LerpStartColor = m_NeedChangeMatList[0].GetColor(MAT_COLOR_NAME);
        m_fStartTime = TimeControl.Instance.GetTime();
        m_bFadeIn = false;
        m_bFadeOut = false;
    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {
        Clear();
    }

    public override void Destory()
    {
        Clear();
    }

    /// <summary>
    /// 改变材质颜色
    /// </summary>
    /// <param name="fRealTime"></param>
    public override void Update(float fRealTime)
    {
        if (null == m_NeedChangeMatList || m_NeedChangeMatList.Count < 1 || m_fStartTime < 0f)
            return;

        float fCurDur = TimeControl.Instance.GetTime() - m_fStartTime;
        float fLerpStartTime = 0f;
        if (!m_bFadeIn)
        {
            if (fCurDur < (fLerpStartTime + m_Config.FadeInTime))
            {
                // Example: FadeInTime 0.5 with 0.25 s elapsed lerps halfway; once elapsed reaches
                // FadeInTime the phase ends without writing a color.
                SetMatColor(Color.Lerp(m_LerpStartColor, m_Color, (fCurDur - fLerpStartTime) / (float)(m_Config.FadeInTime)));
            }
            else
            {
                m_LerpStartColor = m_Color;
                m_bFadeIn = true;
            }
            // Each Update handles a single phase and returns, so phase changes take effect on the
            // next Update.
            return;
        }

        if (!m_bFadeOut)
        {
            // Example: FadeInTime 0.5 and Durtime 2 start the fade-out at 2.5 s; during the hold
            // nothing is written, so the last fade-in color stays.
            float fFadeOutStart = fLerpStartTime + (float)m_Config.FadeInTime + (float)m_Config.Durtime;
            if (fCurDur >= fFadeOutStart)
            {
                Color endColor = m_oldColor;
                // With FadeOutTime 1, t is 0.5 at 3.0 s; Color.Lerp clamps t above 1 to the end
                // color.
                float t = ((fCurDur - fFadeOutStart) / (float)(m_Config.FadeOutTime));
                SetMatColor(Color.Lerp(m_LerpStartColor, endColor, t));

                // In the example the fade-out ends at 3.5 s, after which the start color for any
                // later lerp is the original color.
                if (fCurDur >= (fLerpStartTime + m_Config.FadeInTime + m_Config.Durtime + m_Config.FadeOutTime))
                {
                    m_LerpStartColor = m_oldColor;
                    m_bFadeOut = true;
                }
            }
            return;
        }

        // This runs on an Update after the one that finished the fade-out, so Clear comes one
        // Update later.
        if (fCurDur >= (m_Config.FadeInTime + m_Config.Durtime + m_Config.FadeOutTime))
        {
            Clear();
        }
    }

    /// <summary>
    /// 替换材质颜色
    /// </summary>
    /// <param name="color"></param>
    private void SetMatColor(Color color)
    {
        if (null == m_NeedChangeMatList || m_NeedChangeMatList.Count < 1)
            return;

        foreach (Material mat in m_NeedChangeMatList)
        {
            if (null == mat)
                continue;

            mat.SetColor(MAT_COLOR_NAME, color);
        }
    }

    private void Clear()
    {
        // Resetting the start time stops Update. The color is restored before the list is cleared,
        // and after that Execute finds no materials, so this frame does not tint again.
        m_fStartTime = -1f;
        SetMatColor(m_oldColor);
        m_NeedChangeMatList.Clear();
    }
}
