/*
 * Declares the data and timing fields for a screen mask made of fade-in, hold and fade-out stages,
 * but its frame callbacks show nothing: Execute, Update and Stop are empty and IsFinish always
 * answers false. Only Play and Pause change state, by toggling the pause flag and remembering the
 * pause time.
 */
using UnityEngine;
using AnimationEditor;
using System.Collections.Generic;

public class ScreenMaskingSkillFrame : ModelAnimEffFrame
{

    /// <summary>
    /// One mask stage: fade in over m_fFadeInTime, hold m_Color for m_fDurtime, then fade out, with
    /// a start colour for each fade.
    /// </summary>
    public class MaskData
    {
        
        public float m_fDurtime;
        public float m_fFadeInTime;         //渐照时间
        public float m_fFadeOutTime;        //渐消时间
        public Color m_Color;
        public Color  m_bFadeInStartColor;
        public bool m_bFadeIn;

        public Color m_bFadeOutStartColor;
        public bool m_bFadeOut;
    }

    List<MaskData> m_MaskDataList;

    Color m_oldColor;
    Color m_LerpStartColor;
    float m_fPauseTime;
    float m_fStartTime = -1.0f;
    float m_fDurTime;
    bool m_bPause=false;

    void Clear()
    {
    }

    private float GetDurTime()
    {
        // Adds up the full length of every stage and skips null entries; a stage of 0.2 in, 1 hold
        // and 0.3 out adds 1.5 seconds.
        float fDruration = 0;
        foreach (MaskData data in m_MaskDataList)
        {
            if(data == null)
            {
                continue;
            }
            fDruration += data.m_fFadeInTime + data.m_fDurtime + data.m_fFadeOutTime;
        }
        return fDruration;
    }
    public ScreenMaskingSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
    : base(skill, data, Unit, strAniNameList)
    {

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
        Clear();
    }

    public override void Update(float fRealTime)
    {
    }

    public override void Play()
    {
        m_bPause = false;
    }

    public override void Pause(float fTime)
    {
        m_fPauseTime = fTime;
        m_bPause = true;
    }
}
