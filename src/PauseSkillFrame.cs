/*
 * Declares a pause frame with three pause kinds. All its overrides have empty bodies except
 * IsTrigger and IsFinish, and CreateSkillFrame returns null for the Pause type instead of building
 * it.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// This frame does nothing. The type and duration fields are never set from the config.
/// </summary>
public  class PauseSkillFrame : ModelAnimEffFrame
{
    //镜头慢动作类型
    public enum EPauseType
    {
        Self = 0,           //镜头停主角和目标两个对象
        All = 1,            //所有内容都停住
        Concentrated_Firepower = 2, //顿时
    }

    private EPauseType m_eType = EPauseType.Self; //时停类型
    private float m_fDurtime = 0;    //时停持续时间
    /// <summary>
    /// Starts at -1 and is never written, just as m_eType stays Self and m_fDurtime stays 0.
    /// </summary>
    private float m_fStarttime = -1;

    public PauseSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    { }

    /// <summary>
    /// Same rule as the other frames: false without data, true from m_FrameData.Time onward.
    /// </summary>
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

    }

    //帧被终止返回,帧已设置钩子就返回false，没设置则返回true（帧已销毁）
    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    { }

    public override void Destory()
    { }

    public override void Play()
    { }

    public override void Pause(float fTime)
    { }

    /// <summary>
    /// Per-tick calls leave the unit and the clock untouched.
    /// </summary>
    public override void Update(float fRealTime)
    { }
}
