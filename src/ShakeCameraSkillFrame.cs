/*
 * Shakes the game camera for a configured time once the frame time is reached. Execute picks a
 * shake vector from the configured style, starts the shake and records when it should end. Update
 * watches for that moment and then calls Destory, which resets the camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShakeCameraSkillFrame : ModelAnimEffFrame
{

    private AnimationEditor.ShakeCameraFrameConfig m_Config;
    float m_fTickTime;

    public ShakeCameraSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.ShakeCameraFrame;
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
        // A nonzero tick time tells Update that a shake is in progress.
        m_fTickTime = TimeControl.Instance.GetTime() + (float)m_Config.Durtime;

        // Style 0 uses the configured shake vector as it is. Styles 1 to 4 pick a direction scaled
        // by Range, so style 3 with Range 0.2 gives (0.2, 0.2, 0). Any other style leaves the
        // direction at zero.
        if (m_Config.Style == 0)
        {
            GlobalScripts.Instance.mGameCamera.ShakeCamera((float)m_Config.Durtime, m_Config.Shake.GetVector3(), false);
        }
        else
        {
            Vector3 shakeDir = Vector3.zero;
            if (m_Config.Style == 1)
            {
                // Without a source unit, style 1 falls back to world forward and style 2 to world
                // up.
                shakeDir = m_SrcUnit == null ? Vector3.forward : m_SrcUnit.RootTrans.forward;
            }
            else if (m_Config.Style == 2)
            {
                shakeDir = m_SrcUnit == null ? Vector3.up : -m_SrcUnit.RootTrans.up;
            }
            else if (m_Config.Style == 3)
            {
                shakeDir = new Vector3(1, 1, 0);
            }
            else if (m_Config.Style == 4)
            {
                shakeDir = Vector3.forward;
            }

            float range = (float)m_Config.Range;
            GlobalScripts.Instance.mGameCamera.ShakeCamera((float)m_Config.Durtime, shakeDir * range, false);
        }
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
        GlobalScripts.Instance.mGameCamera.ResetCam();
    }

    public override void Update(float fRealTime)
    {
        if (m_fTickTime <= 0.0f)
        {
            return;
        }
        float fCurTime = TimeControl.Instance.GetTime();
        if (fCurTime >= m_fTickTime)
        {
            // Cleared before the reset so that the reset happens only once per Execute.
            m_fTickTime = 0.0f;
            Destory();
        }
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {

    }
}
