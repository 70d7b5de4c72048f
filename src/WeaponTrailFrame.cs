/*
 * Defines a weapon-trail animation frame that reads its trail config and attacker when built and
 * reports itself triggered once playback time reaches the frame's time.
 */
using UnityEngine;
using System.Collections.Generic;
using AnimationEditor;

/// <summary>
/// Keeps its config and attacker, but every hook is empty, so no trail is drawn from here.
/// </summary>
public class WeaponTrailFrame : ModelAnimEffFrame
{
    private AnimationEditor.WeaponTrailFrameConfig m_Config;
    private Unit m_Attacker;

    public WeaponTrailFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.WeaponTrailFrame;
        m_Attacker = Unit;
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
        {
            return false;
        }
        // The comparison includes equality: with a frame Time of 0.5, a call at 0.5 returns true
        // and one at 0.49 returns false.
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
        // This frame never reports itself finished.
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

    public override void Update(float fRealTime)
    {
    }
}
