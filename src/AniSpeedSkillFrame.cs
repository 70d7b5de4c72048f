/*
 * Temporarily changes the playback speed of one named animation on the source unit. Once the frame
 * time is reached, Execute records the start time from TimeControl and applies the configured
 * speed. Update then sets that animation back to speed 1 after DurTime has passed, and Destory
 * also sets it back to 1. An m_fStartTime of -1 marks that no speed change is running.
 */
using UnityEngine;
using System.Collections.Generic;
using AnimationEditor;

/// <summary>
/// 动作速度动作编辑器动作帧
/// </summary>
public class AniSpeedSkillFrame : ModelAnimEffFrame
{
    //普通的动作速度
    private SpeedFrameConfig m_Config;
    //每帧的开始时间
    private float m_fStartTime = -1f;
    //原始的动作速度
    private float m_oldTimeScale = 1f;

    public AniSpeedSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.SpeedFrame;
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {
    }

    /// <summary>
    /// 每帧触发
    /// </summary>
    /// <param name="fRealTime"></param>
    /// <returns></returns>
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

    /// <summary>
    /// 执行这一帧的逻辑
    /// </summary>
    public override void Execute()
    {
        if (null != m_SrcUnit)
        {
            // The start is taken from the TimeControl clock rather than from fRealTime, so the
            // duration check in Update uses the same clock.
            m_fStartTime = TimeControl.Instance.GetTime();
            m_SrcUnit.SetAnimSpeed(m_Config.AniName, m_Config.Speed);
        }
    }

    /// <summary>
    /// 每帧是否完成
    /// </summary>
    /// <param name="fRealTime"></param>
    /// <returns></returns>
    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {
    }

    /// <summary>
    /// 动作没被中断，播放完成，动作速度恢复
    /// </summary>
    public override void Destory()
    {
        // This sets speed 1 directly, not a saved earlier value, and does not check m_fStartTime,
        // so it also runs when no speed change is active.
        if (null != m_SrcUnit)
            m_SrcUnit.SetAnimSpeed(m_Config.AniName, 1f);
    }

    public override void Update(float fRealTime)//每桢更新
    {
        if (m_fStartTime < 0f || null == m_SrcUnit)
            return;
        // Example: Execute at clock 3.0 with DurTime 0.5 makes the first Update at 3.5 or later
        // restore the speed.
        float fDur = TimeControl.Instance.GetTime() - m_fStartTime;
        if (fDur >= m_Config.DurTime)
        {
            m_fStartTime = -1f;
            m_SrcUnit.SetAnimSpeed(m_Config.AniName, 1f);
        }
    }
}
