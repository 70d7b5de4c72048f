/*
 * Darkens or whitens the screen behind the source unit for a configured time, with the strength
 * driven by a keyframed curve. Execute turns on a white or black background flag on the game
 * camera's OffscreenSP component and moves the unit's hierarchy to the SpecialEffect layer. Update
 * passes the curve value to the matching luminance setter on each tick. RestoreScreen clears the
 * flag and puts the layer back to Default. m_Play is set by Execute and cleared only in
 * RestoreScreen, so whichever caller reaches RestoreScreen first does the restore.
 */
using UnityEngine;
using System.Collections.Generic;
using AnimationEditor;

public class ScreenDarkFrame : ModelAnimEffFrame
{
    private Unit m_unit;
    private AnimationCurve m_DarkCurve = new AnimationCurve();

    private float m_DarkDurTime;
    private float m_BeginTime;

    AnimationEditor.ScreenDarkFrameConfig m_Config;
    private float m_TimePercent;

    private bool m_Play = false;

    private OffscreenSP m_sp;

    public ScreenDarkFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
    : base(skill, data, Unit, strAniNameList)
    {
        m_unit = Unit;
        m_Config = m_FrameData.ScreenDarkFrame;
        foreach (CurveKey value in m_Config.AlphaCurve)
        {
            m_DarkCurve.AddKey(new Keyframe((float)value.Time, (float)value.Value, (float)value.InTangent, (float)value.OutTangent));
        }

        m_DarkDurTime = (float)m_Config.DurTime;

         int count = m_Config.AlphaCurve.Count;
        double durTiem = m_Config.AlphaCurve[count-1].Time - m_Config.AlphaCurve[0].Time;
        // Maps elapsed seconds onto the curve's own time span: keys from 0 to 1 with DurTime 2
        // give 0.5, so one second in reads the curve at 0.5. This needs at least one key and a
        // nonzero DurTime.
        m_TimePercent = (float)durTiem / m_DarkDurTime;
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
        // m_BeginTime is only set in Execute, so before that the elapsed time is measured from
        // zero.
        return (curTime - m_BeginTime) > m_DarkDurTime;
    }
    public override void Execute()
    {
        m_Play = true;
        m_sp = GlobalScripts.Instance.mGameCamera.GetComponent<OffscreenSP>();
        if (m_Config.White)
        {
            m_sp.whiteBackGround = true;
        }
        else
        {
            m_sp.blackBackGround = true;
        }

        // 设置内容
        GlobalScripts.Instance.InitFrontEffectCamera();

        // The layer change is reverted by Update once the duration has passed, or by Stop and
        // Destory if the fade is still playing, together with the background flag.
        GlobalFunction.SetLayerRecurrence(m_unit.RootTrans.gameObject, LayerMask.NameToLayer("SpecialEffect"));

        m_BeginTime = TimeControl.Instance.GetTime();
    }

    public override void Stop()
    {
        RestoreScreen();
    }

    public override void Destory()
    {
        RestoreScreen();
    }

    private void RestoreScreen()
    {
        // The guard makes repeated calls do nothing and skips the restore when Execute never ran,
        // since m_sp is only fetched there.
        if (!m_Play)
        {
            return;
        }

        if (m_Config.White)
        {
            m_sp.whiteBackGround = false;
        }
        else
        {
            m_sp.blackBackGround = false;
        }

        GlobalFunction.SetLayerRecurrence(m_unit.RootTrans.gameObject, LayerMask.NameToLayer("Default"));
        m_Play = false;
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
        
        if(curTime > m_DarkDurTime)
        {
            RestoreScreen();
            return;
        }

        float value = m_DarkCurve.Evaluate(curTime * m_TimePercent);

        if (m_Config.White)
        {
            // White and black modes use separate luminance setters, matching the background flag
            // chosen in Execute.
            m_sp.SetWhiteLuminance(value);
        }
        else
        {
            m_sp.SetLuminance(value);
        }
    }

}
