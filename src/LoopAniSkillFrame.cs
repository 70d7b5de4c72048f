/*
 * Replays one configured animation on the source unit a set number of times once the frame's start
 * time is reached. Execute stamps the start time from TimeControl. Each Update then checks whether
 * the span from the frame's Time to the config's EndTime has elapsed; when it has, Update replays
 * the animation and restarts that clock.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using AnimationEditor;
using Random = UnityEngine.Random;

//循环播放自身模型动画
public class LoopAniSkillFrame : ModelAnimEffFrame
{
    private AnimationEditor.LoopAniFrameConfig m_Config = null;
    private float m_fStartTime = 0;
    private int m_iRepeatCount = 0;

    public LoopAniSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.LoopAniFrame;
        // Copied so Update can count repeats down without touching the config; zero or less means
        // Update never replays.
        m_iRepeatCount = m_Config.RepeatCount;
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        if (fRealTime >= m_FrameData.Time)
            return true;

        return false;
    }

    public override void Execute()
    {
        m_fStartTime = TimeControl.Instance.GetTime();
    }

    //帧被终止返回,帧已设置钩子就返回false，没设置则返回true（帧已销毁）
    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {
       
    }

    public override void Destory()
    {
        ;
    }

    public override void Update(float fRealTime)
    {
        // A start time of zero or less means Execute has not run yet.
        if (m_fStartTime <= 0 || m_iRepeatCount <= 0)
            return;

        // Adding the crossfade time starts the replay that much before the span ends; e.g. Time 1,
        // EndTime 3 and crossfade 0.2 fire after 1.8 s.
        if (TimeControl.Instance.GetTime() - m_fStartTime + GlobalVariable.ANIM_CROSS_TIME >= (float)m_Config.EndTime - (float)m_FrameData.Time)
        {
            m_iRepeatCount--;   
            m_fStartTime = TimeControl.Instance.GetTime();
            if (m_SrcUnit != null && m_FrameData != null)
            {  
                //防止动作播放1（11链接）播放动作3,因为动作2播放时间未到还在播放结果走的动作(动作1)
                m_SrcUnit.PlayAnim(m_Config.AniName, (float)m_FrameData.Time,false);  
            }
        }
    }

    public override void Play()
    {
        ;
    }

    public override void Pause(float fTime)
    {
        ;
    }
}
