/*
 * Fades a set of skinned mesh renderers by writing white with a linearly changing alpha to each
 * material's "_Color" on every Update. Play must run first, since it starts the timer. Once the
 * total time has passed, playing stops and isFinished reports true.
 */
using UnityEngine;
using System.Collections.Generic;
public class ModelAlphaData
{
    private Unit m_Unit;
    private bool m_Playing;
    private float m_SrcValue;
    private float m_AlphaPerSecond;
    private float m_BeginTime;
    private float m_TotalTime;

    private List<SkinnedMeshRenderer> m_RenderList = new List<SkinnedMeshRenderer>();

    public ModelAlphaData(Unit srcUnit, List<SkinnedMeshRenderer> renderList, float totalTime, float srcValue, float alphaPerSecond)
    {
        m_Unit = srcUnit;
        // The renderers are copied, so later edits to the caller's list do not change what fades.
        m_RenderList.Clear();
        for (int i = 0; i < renderList.Count; ++i)
        {
            m_RenderList.Add(renderList[i]);
        }
        m_TotalTime = totalTime;
        m_SrcValue = srcValue;
        m_AlphaPerSecond = alphaPerSecond;
    }

    public void Play()
    {
        // Without a unit, playing stays false and Update does nothing.
        if (m_Unit == null)
        {
            return;
        }
        m_Playing = true;
        m_BeginTime = TimeControl.Instance.GetTime();
    }

    public bool isFinished() {
        // Before Play, the begin time is still 0, so this stays false.
        return !m_Playing && m_BeginTime > 0;
    }
    public void Update()
    {
        if (!m_Playing)
        {
            return;
        }
        // Elapsed time is measured from Play(); alpha grows linearly as alphaPerSecond * elapsed
        // + srcValue, e.g. srcValue 1, alphaPerSecond -0.5, elapsed 1.2 gives 0.4.
        float diffTime = TimeControl.Instance.GetTime() - m_BeginTime;
        // The frame that passes the total time still writes alpha, using the full elapsed time.
        if (diffTime > m_TotalTime)
        {
            m_Playing = false;
        }
        for (int i = 0; i < m_RenderList.Count; ++i)
        {
            // Destroyed or missing renderers are skipped.
            if (m_RenderList[i]!=null)
                m_RenderList[i].material.SetColor("_Color", new Color(1, 1, 1, m_AlphaPerSecond * diffTime + m_SrcValue));
        }

    }
}
