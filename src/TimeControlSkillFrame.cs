/*
 * Once the frame time is reached, Execute sets the global TimeControl time scale to the configured
 * value. This class never restores the previous scale and never reports itself finished, so the
 * new scale stays until other code changes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeControlSkillFrame : ModelAnimEffFrame
{

    AnimationEditor.TimeControlFrameConfig m_Config;

    public TimeControlSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.TimeControlFrame;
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

    public override void Execute()
    {
        TimeControl.Instance.SetTimeScale((float)m_Config.Scale); 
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
