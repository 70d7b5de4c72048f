/*
 * Scales the source unit uniformly along a keyframed curve once the frame time is reached. The
 * constructor builds the curve from the configured keys and takes the span from the first key to
 * the last as the duration. Execute stamps the start time and arms playback. Update then writes
 * the curve value to all three axes of the root scale each tick until that span has passed, and
 * Stop puts the scale back to one.
 */
using UnityEngine;
using System.Collections.Generic;
using AnimationEditor;

public class ScaleSelfFrame : ModelAnimEffFrame
{
    private Unit m_unit;
    private AnimationCurve m_ScaleCurve = new AnimationCurve();

    private float m_ScaleDurTime;
    private float m_BeginTime;

    AnimationEditor.ScaleSelfFrameConfig m_Config;
    // 指定曲线起始时间占整个持续时间的比例
    private float m_TimeHPercent;

    /// <summary>
    /// Set by Execute and cleared by Update when the duration runs out; Update does nothing while
    /// it is false.
    /// </summary>
    private bool m_Play = false;


    public ScaleSelfFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
    : base(skill, data, Unit, strAniNameList)
    {
        m_unit = Unit;
        m_Config = m_FrameData.ScaleSelfFrame;
        foreach (CurveKey value in m_Config.CurveKeysList)
        {
            m_ScaleCurve.AddKey(new Keyframe((float)value.Time, (float)value.Value, (float)value.InTangent, (float)value.OutTangent));
        }

        int count = m_Config.CurveKeysList.Count;
        // The duration is the time from the first key to the last; an empty key list throws here
        // because index count - 1 is -1.
        float.TryParse((m_Config.CurveKeysList[count - 1].Time - m_Config.CurveKeysList[0].Time).ToString(), out m_ScaleDurTime);

        // Both sides come from the same key span, so the factor is about 1 and the curve is read
        // at the elapsed seconds: with keys at 0 and 0.5, a quarter second in reads the curve at
        // 0.25.
        m_TimeHPercent = (float)(m_Config.CurveKeysList[count - 1].Time - m_Config.CurveKeysList[0].Time) / m_ScaleDurTime;
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
        {
            return false;
        }

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    public override bool IsFinish(float fRealTime)
    {
        float curTime = TimeControl.Instance.GetTime();
        return (curTime - m_BeginTime) > m_ScaleDurTime;
    }
    public override void Execute()
    {
        m_BeginTime = TimeControl.Instance.GetTime();
        m_Play = true;
    }

    public override void Stop()
    {
        m_unit.RootTrans.localScale = Vector3.one;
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

    public override void Update(float fRealTime)
    {
        if (fRealTime < m_FrameData.Time)
        {
            return;
        }

        if(!m_Play)
        {
            return;
        }

        float curTime = TimeControl.Instance.GetTime() - m_BeginTime;
        
        if(curTime > m_ScaleDurTime)
        {
            // The last scale written stays on the unit until Stop resets it.
            m_Play = false;
            return;
        }

        float value = m_ScaleCurve.Evaluate(m_TimeHPercent * curTime);
        
        m_unit.RootTrans.localScale = new Vector3(value, value, value);
    }

}
