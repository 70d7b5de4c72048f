/*
 * Holds a call-pet config read from the frame data at construction. The frame triggers once
 * playback reaches its time, but no method reads the config, so it has no visible effect.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using UnityEngine;
using LuaInterface;
using AnimationEditor;

public class CallPetSkillFrame : ModelAnimEffFrame
{
    private CallPetFrameConfig m_Config;

    public CallPetSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        // The frame data is read before any null check, so it must exist when this frame is built.
        m_Config = m_FrameData.CallPetFrame;
    }

    public override bool IsTrigger(float fRealTime)//是否触发当前帧
    {
        if (null == m_FrameData)
            return false;

        // A frame time of 1.0 triggers at 1.0 and again at 1.2, since any later time counts.
        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// This frame fires at its time but does nothing when executed.
    /// </summary>
    public override void Execute()//给当前帧添加逻辑
    {
    }

    public override bool IsFinish(float fRealTime)
    {
        // Always false, so this frame never finishes.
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

    public override void Update(float fRealTime) // 每桢更新
    {
    }
}
